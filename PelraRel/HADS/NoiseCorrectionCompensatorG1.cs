/*
 * Turns per-band-path noise model parameters, gains, attenuator measurements and temperature into
 * noise correction levels in dB for each data bucket and up to three detectors.
 * m_NoiseModelParameters and the band maps are allocated here, and the derived class's cal-file
 * handlers fill them. Bind must run before CalculateDANL, because the gain and frequency-response
 * compensators it fetches are used without null checks. CalculateDANL recomputes band-dependent
 * terms whenever the mixer band changes between consecutive buckets. It then sums the linear noise
 * contributions for each bucket and converts the sum to dB, adding the marker noise correction
 * from the base class.
 */
using System;
using System.Collections.Generic;
using PelraRel.Physics;

namespace HADS
{
	/// <summary>
	/// First Generation Model for instruments that use the ELO and ADA caldata.
	/// </summary>
	public class NoiseCorrectionCompensatorG1 : NoiseCorrectionCompensatorBase
	{        
        //Cal file stuff      
        protected System.Collections.Hashtable m_NoiseModelParameters;
        /// <summary>
        /// Break frequency for each RF band; CalculateDANL divides the bucket frequency by it to
        /// scale the sloped input noise.
        /// </summary>
        protected RFBandDictionary<double> m_BandStopFrequencies;
        /// <summary>
        /// Noise density added as the ELO term only while IF step gain is off; a derived cal-file
        /// handler writes it.
        /// </summary>
        protected double m_ExcessADCNoiseDensityNPRU;
        /// <summary>
        /// Maps a cal row index to an RF band for the derived class's stop-frequency handlers; the
        /// DANL calculation here does not read it.
        /// </summary>
        protected RFBandDictionary<int> m_RFBands;
        protected RFBandDictionary<double> m_StopFrequencies;
        /// <summary>
        /// Offset in dB added to the total-gain exponent Z for every bucket.
        /// </summary>
        protected double m_RfPreselSecondInputOffset = 0;
        /// <summary>
        /// The gain and frequency-response compensators are set by Bind; the external USB preamp
        /// compensator is set by ReBind and may stay null.
        /// </summary>
        protected GainCompensator m_GainComp;
        protected FreqRespCompensator m_FreqRespComp;
        protected ExternalUsbPreampCompensator m_ExtUsbComp;

        /// <summary>
        /// Constructor
        /// </summary>
        public NoiseCorrectionCompensatorG1()
		{           
			m_ExcessADCNoiseDensityNPRU = 0;
            // Created here so that cal-file handlers can add entries for each band path as rows
            // arrive.
            m_NoiseModelParameters = new System.Collections.Hashtable();
            m_BandStopFrequencies = new RFBandDictionary<double>();
            m_RFBands = new RFBandDictionary<int>();
            m_StopFrequencies = new RFBandDictionary<double>();
		}

        /// <summary>
        /// Exposes the offset that CalculateDANL adds to Z.
        /// </summary>
        protected double RfPreselSecondInputOffset
        {
            get{return m_RfPreselSecondInputOffset;}
            set{m_RfPreselSecondInputOffset = value;}
        }
		
		/// <summary>
		/// Overrided Init method that gets additional control data.
		/// </summary>
		public override void Bind(HardwareManager hwMgr) 
		{
			// The base binding runs first, and then the two compensators are fetched; a missing
			// one leaves its field null, and CalculateDANL would then throw
			// NullReferenceException.
			base.Bind(hwMgr);
			m_GainComp = hwMgr.GetHardware("GainCompensator") as GainCompensator;
			m_FreqRespComp = hwMgr.GetHardware("FrequencyResponseCompensator") as FreqRespCompensator;
		}

        /// <summary>
        /// Rebind to use external usb
        /// </summary>
        /// <param name="hwMgr">Hw manager used for the rebind</param>
        /// <returns>True if successful</returns>
        public override bool ReBind(HardwareManager hwMgr)
        {
            // A null result turns off the external USB preamp adjustment in CalculateDANL.
            m_ExtUsbComp = hwMgr.GetHardware("ExternalUsbPreampCompensator") as ExternalUsbPreampCompensator;
            return base.ReBind(hwMgr);
        }

        /// <summary>
        /// Calculates display average noise level (DANL) by applying noise
        /// corrections cals to input parameters. 
        /// </summary>
        /// <param name="parms">Object containing model parameters</param>
        /// <param name="bucketList">DataBucket list containing all intermediate data.</param>
        /// <param name="segmentTable">object containing sweep related parameters</param>  
        /// <param name="startIdx">Index starting location in the bucket list</param>
        /// <param name="flagError">True if an error occurred in the DataVector.</param>
        public override void CalculateDANL(NoiseCorrectionCompensatorParams parms,
                                          List<DataBucket> bucketList,
                                          SweepSegmentLookupTable segmentTable,
                                          int startIdx,
                                          bool flagError)
        {
            #region Variable Declaration

            // local parameters used to find DANL
            double localCorrection = 0;
            // Difference in dB between the measured AIF attenuation at the bucket's setting and at
            // the reference setting; it is recomputed at each band change.
            double differenceCapability_dB = 0;

            double Z0 = 0;
            double Z = 0;
            double inputNoiseDensityAtZ0_dB = 0;
            double linearStartTotalGain = 0;
            double linearStartSystemGainConstantForTotalNoiseDensity = 0;
            double linearStartSystemGainConstantForInputNoiseDensity = 0;
            double linearInputNoiseDensityAtZ0 = 0;

            double inputNoiseDensityAtZ0_W;
            double backEndNoiseDensity_W;
            double inputNoiseDensityScalarCalNumber = 0;
            double backEndNoiseDensityScalarCalNumber = 0;
            double flatInputNoiseDensityScalarCalNumber = 0;
            double slopedInputNoiseNPRU = 0;
            double slopeAdjTemp_val = 0;
            double dblBreakBand = 0;
            double carrierFrequencyIn_Hz_00;
            double slopeVariation;
            double eLONoiseAdjust;
            double ELONoise_Cal_W;
            double sumOfAllTotalNoiseContributions_W;
     
            double totalNoiseDensityTemperatureCorrectionPlusAdjustement = 0;
            double preampGain = 0;
            double totalCorrection, totalCorrectionLinear = 0;
            double measuredAttenuatorValueInDB;
            double flatnessVariation;

            double[] attenuationCorrection;
            double[] markerNoise;

            MixFreqBandRouteSelectEnum prevRF;
            // Index into ifFlatnessCorr; it advances once per bucket that consumes a value and is
            // not reset at band changes.
            int TotalNoiseGainFactorHashIndx = 0;
            // True when the back-end cal value has been folded into the flat term; the per-bucket
            // back-end contribution is then zero.
            bool noError = false;
            string currentBandPathKey;
            NoiseModelParameters modelParams;
            double flatnessVariationLimit = 1;

            double apple;
            double[] ifFlatnessCorr = null;
            // IF flatness values are consumed only for swept acquisition.
            bool swept_ac = ((parms.SweptMode == AcquisitionType.Swept) ? true : false);
            #endregion

            // An empty list returns before any correction is computed; a startIdx at or past Count
            // also writes nothing, because the loop does not run.
            if (bucketList.Count < 1)
            {
                return;
            }


            // Both arrays are computed once per call; attenuationCorrection[0] includes the
            // electronic attenuator when it is on, and [1] holds the mechanical attenuation alone.
            attenuationCorrection = CalculateAttenuationCorrection(parms);
            markerNoise = CalculateMarkerNoiseCorrection(parms);


            if (!parms.IFStepGainState)
            {
                // The excess ADC noise term applies only with IF step gain off; otherwise the ELO
                // contribution below is zero.
                ELONoise_Cal_W = m_ExcessADCNoiseDensityNPRU;
            }
            else
            {
                ELONoise_Cal_W = 0;
            }

            if (swept_ac)
            {
                ifFlatnessCorr = parms.GetIfFlatnessCorr();
            }

            // Starting from InvalidBand forces the band-dependent block to run for the first
            // bucket.
            prevRF = MixFreqBandRouteSelectEnum.InvalidBand;

            for (int ii = startIdx; ii < bucketList.Count; ii++)
            {
                //Changes and calculations for each new band
                // Do for RF Band and for IF Data within that same band
                if (prevRF != bucketList[ii].MixFreqBand)
                {
                    prevRF = bucketList[ii].MixFreqBand;

                    flatnessVariation = parms.GetFlatnessVariation(prevRF);

                    // The AIF attenuation is rounded up before it is used as an index; for
                    // example, 10.2 becomes 11.
                    double ifAttenIndex = Math.Ceiling(parms.GetAifAtten(bucketList[ii], segmentTable));
                    double ifReferenceAttenIndex = m_GainComp.ReferenceAifAttenValueInDB;                            
                    differenceCapability_dB = m_GainComp.GetMeasuredAifAttenValueInDB((int)ifAttenIndex) - m_GainComp.GetMeasuredAifAttenValueInDB((int)ifReferenceAttenIndex);

                    // RFBand0 uses the attenuation that includes the electronic attenuator, and
                    // every other band uses the mechanical value alone.
                    if (prevRF == MixFreqBandRouteSelectEnum.RFBand0)
                    {
                        totalCorrection = attenuationCorrection[0];
                    }
           else {
                        totalCorrection = attenuationCorrection[1];
                    }

                    // dB to linear power ratio; for example, 10 dB gives 10.
                    totalCorrectionLinear = Math.Pow(10, totalCorrection / 10);

                    dblBreakBand = m_BandStopFrequencies[prevRF];

                    bool preampState = parms.GetPreampGain(prevRF) == 0 ? false : true;
                    bool preselState = parms.PreSelectorState;
                    bool eAtten = parms.EAttenState;
                    bool llbSwitch = parms.LowBandSwitchOff;
                    // This key must match the one the derived class's handlers build from their
                    // row index; if no entry exists, the Hashtable returns null and the next
                    // property read throws NullReferenceException.
                    currentBandPathKey = BandPathHashKey.BuildBandPathHashKey(prevRF,
                                                                            preselState,
                                                                            preampState,
                                                                            eAtten,
                                                                            llbSwitch,
                                                                            false);

                    modelParams = (NoiseModelParameters)m_NoiseModelParameters[currentBandPathKey];

                    double inputNoiseDensityNPRU = modelParams.InputNoiseDensity;
                    double backEndNoiseDensityNPRU = modelParams.BackEndNoiseDensity;
                    double flatInputNoiseNPRU = modelParams.FlatInputNoiseDensity;
                    slopedInputNoiseNPRU = modelParams.SlopedInputNoiseDensity;
                    double tempAtNCAdj = modelParams.TempAtNoiseCorrectionAdj;
                    double NoiseCorrectionTempSlope = modelParams.NoiseCorrectionTempSlope;

                    // Temperature factor in dB. For example, a current temperature of 35, an
                    // adjustment temperature of 25 and a slope of 0.02 give 0.2 dB, which is about
                    // ×1.047 linear.
                    double totalNCTempFactorLinear = (m_FreqRespComp.CurrentTemperature - tempAtNCAdj) * NoiseCorrectionTempSlope;
                    slopeAdjTemp_val = Math.Pow(10, totalNCTempFactorLinear / 10);

                    // For bands with enum values below 2 the system gain is refetched at every
                    // band change; for other bands it is fetched only when the first bucket is
                    // index 0, and otherwise the gain from the previous band is kept.
                    if((int)prevRF < 2)
                    {
                        linearStartSystemGainConstantForTotalNoiseDensity = m_GainComp.GetSystemGainInDBPerPath(prevRF,
                                                                                                                        preselState,
                                                                                                                        preampState, 
                                                                                                                        eAtten, 
                                                                                                                        llbSwitch, 
                                                                                                                        IFTypes.DualIF, 
                                                                                                                        AIFSignalRouteConfig.DualIFConfiguration.Single, 
                                                                                                                        SoftwarePreselectionType.none,
                                                                                                                        ImageShiftFrequency.None);
                    }
                    else if (ii == 0)
                    {
                        linearStartSystemGainConstantForTotalNoiseDensity = m_GainComp.GetSystemGainInDBPerPath(prevRF,
                                                                                                                                     preselState,
                                                                                                                                     preampState, 
                                                                                                                                     eAtten, 
                                                                                                                                     llbSwitch, 
                                                                                                                                     IFTypes.DualIF, 
                                                                                                                                     AIFSignalRouteConfig.DualIFConfiguration.Single, 
                                                                                                                                     SoftwarePreselectionType.none,
                                                                                                                                     ImageShiftFrequency.None);
                    }
                    // Preamp gain in dB; it is subtracted from Z and so lowers the gain applied to
                    // the ELO term.
                    preampGain = parms.GetPreampGain(prevRF);

                    inputNoiseDensityScalarCalNumber = inputNoiseDensityNPRU;
                    flatInputNoiseDensityScalarCalNumber = flatInputNoiseNPRU;
                    backEndNoiseDensityScalarCalNumber = backEndNoiseDensityNPRU;

                    // When flatness variation exceeds 1 and the back-end cal value is negative,
                    // that value is added into the flat term instead of being scaled by gain per
                    // bucket.
                    if (flatnessVariation > flatnessVariationLimit && backEndNoiseDensityScalarCalNumber < 0)
                    {
                        flatInputNoiseDensityScalarCalNumber += backEndNoiseDensityScalarCalNumber;
                        noError = true;
                    }
                    else
                    {
                        noError = false;
                    }

                }

                // From here on, the work runs for every bucket, not just at band changes.
                localCorrection = 0;

                //Pass in the correction factor - either flatness or temperature
                if (m_FreqRespComp.FlatnessCorrections)
                {
                    localCorrection += bucketList[ii].FlatnessCorrection;
                }
                if (m_FreqRespComp.TemperatureCorrections)
                {
                    localCorrection += bucketList[ii].TemperatureCorrection;
                }

                measuredAttenuatorValueInDB = differenceCapability_dB;

                // Z0 is the bucket's flatness and temperature correction minus the system gain, in
                // dB.
                Z0 = localCorrection - linearStartSystemGainConstantForTotalNoiseDensity;

                if (swept_ac && ifFlatnessCorr != null)
                {
                    // IF flatness values are taken in bucket order from the first processed
                    // bucket; buckets past the end of the array get 0.
                    if (TotalNoiseGainFactorHashIndx <= (ifFlatnessCorr.Length - 1))
                    {
                        apple = ifFlatnessCorr[TotalNoiseGainFactorHashIndx];
                        TotalNoiseGainFactorHashIndx++;
                    }
                    else
                    {
                        apple = 0;
                    }
    
                    inputNoiseDensityAtZ0_dB = Z0 + measuredAttenuatorValueInDB + apple;
                    Z = Z0 + measuredAttenuatorValueInDB + apple - preampGain + RfPreselSecondInputOffset;
                }
                else
                {
                    inputNoiseDensityAtZ0_dB = Z0 + measuredAttenuatorValueInDB;
                    Z = Z0 + measuredAttenuatorValueInDB - preampGain + RfPreselSecondInputOffset;
                }

                // Setups for total noise density
                linearStartSystemGainConstantForInputNoiseDensity = Math.Pow(10, Z0/10);
                // Z0, Z and the input noise density level are each converted from dB to linear
                // power ratios.
                linearStartTotalGain = Math.Pow(10, Z/10);
                linearInputNoiseDensityAtZ0 = Math.Pow(10, inputNoiseDensityAtZ0_dB/10);


                // The input noise term scales with the system-gain-relative factor, while the
                // back-end term below also includes the attenuator difference and IF flatness.
                inputNoiseDensityAtZ0_W = inputNoiseDensityScalarCalNumber * linearStartSystemGainConstantForInputNoiseDensity;

                if (noError)
                {
                    backEndNoiseDensity_W = 0;
                }
                else
                {                                   
                    backEndNoiseDensity_W = backEndNoiseDensityScalarCalNumber * linearInputNoiseDensityAtZ0;
                }                

                // The bucket frequency is floored at 1 Hz before being divided by the band's break
                // frequency.
                carrierFrequencyIn_Hz_00 = Math.Max(bucketList[ii].Frequency, 1);

                // The sloped noise grows linearly with frequency; for example, a slope value of 2
                // at 1.5 GHz with a 3 GHz break gives 1.0.
                slopeVariation = slopedInputNoiseNPRU * ( carrierFrequencyIn_Hz_00 / dblBreakBand );

                                                            
                // The ELO term scales with the total gain, which includes the attenuator
                // difference, IF flatness, preamp gain and the preselector offset.
                eLONoiseAdjust = ELONoise_Cal_W * linearStartTotalGain;

                // The five linear contributions are summed, then scaled by the temperature factor
                // and by the attenuation correction on the next line.
                sumOfAllTotalNoiseContributions_W
                    = (inputNoiseDensityAtZ0_W + backEndNoiseDensity_W + flatInputNoiseDensityScalarCalNumber + slopeVariation + eLONoiseAdjust) * slopeAdjTemp_val;

                sumOfAllTotalNoiseContributions_W *= totalCorrectionLinear;

                // With an external USB preamp on RF input, a zero sum becomes the preamp's noise
                // density alone; otherwise the sum, less 0.005, is divided by the preamp power
                // gain and the preamp's noise density is added.
                if (m_ExtUsbComp != null && parms.SignalInput == SignalInput.RF)
                {
                    if (sumOfAllTotalNoiseContributions_W == 0)
                        sumOfAllTotalNoiseContributions_W = m_ExtUsbComp.GetNoiseDensity_NPRU(bucketList[ii].Frequency);
                    else
                        sumOfAllTotalNoiseContributions_W = ((sumOfAllTotalNoiseContributions_W - 0.005) / m_ExtUsbComp.GetPreampGainAsPower(bucketList[ii].Frequency)) + m_ExtUsbComp.GetNoiseDensity_NPRU(bucketList[ii].Frequency);
                }

                // The floor keeps log10 finite; a floored sum gives 10·log10(0.001) - 150 = -180
                // dB, and a sum of 1 gives -150 dB.
                sumOfAllTotalNoiseContributions_W = Math.Max(sumOfAllTotalNoiseContributions_W, 0.001);

                // Convert Total Noise Density to dBm
                totalNoiseDensityTemperatureCorrectionPlusAdjustement = 10 * Math.Log10(sumOfAllTotalNoiseContributions_W) + -150;

 
                // Detector 1 is always written; detectors 2 and 3 are written only when
                // NumDetectors reaches them.
                bucketList[ii].NoiseCorrectionForDetector1 =
                      totalNoiseDensityTemperatureCorrectionPlusAdjustement + markerNoise[0];
 
                if (parms.NumDetectors >= 2)
                    bucketList[ii].NoiseCorrectionForDetector2 =
                            totalNoiseDensityTemperatureCorrectionPlusAdjustement + markerNoise[1];

                if(parms.NumDetectors >= 3)
                    bucketList[ii].NoiseCorrectionForDetector3 =
                        totalNoiseDensityTemperatureCorrectionPlusAdjustement + markerNoise[2];
            }
        }

        /// <summary>
        /// Calculates display attenuation ()by applying noise corrections cals
        /// to input parameters. 
        /// </summary>
        /// <param name="parms">Object containing model parameters</param>
        /// <returns>total attenuation correction in as a double[2]</returns> 
        protected virtual double[] CalculateAttenuationCorrection(NoiseCorrectionCompensatorParams parms)
        {
            // Two entries: [0] holds the mechanical attenuation plus the electronic attenuation
            // when it is on, and [1] holds the mechanical attenuation alone.
            double[] sumOfAttenCorrections = new double[2];


            // Get the main attenuation with E-attenuation.
            double dMechAtten = m_GainComp.GetMeasuredMechAttenValueInDB(parms.MechAttenSetting);
            // Stored before the electronic value is added, so [1] never includes it.
            sumOfAttenCorrections[1] = dMechAtten;

            if (parms.EAttenState)
            {
                dMechAtten += m_GainComp.GetMeasuredElecAttenValueInDB(parms.EAttenSetting);  
            }
            sumOfAttenCorrections[0] = dMechAtten;


            // Total attenuation correction to input
            return sumOfAttenCorrections;
        }
	}
}
