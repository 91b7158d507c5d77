/*
 * Holds temperature alignment constants for one frequency band and turns a current temperature
 * into offset and slope compensation terms. Each term is a temperature difference times a stored
 * slope, and slope terms are also scaled by the distance from a reference frequency in GHz. The
 * full constructor fills the constants and picks that reference frequency from the product family
 * and band, while the parameterless one leaves the frequency at 0, the band at RFBand0 and all
 * flags false. CalculateTemperatureOffsetCompensation chooses among formulas using
 * AlignedHighBand, the band and the amplifier flags. The PAA methods return 0 unless the "PAA"
 * option is set.
 */
using System;

namespace HADS
{
    public class TemperatureCompensation
    {
        /// <summary>
        /// Set only through RefFrequency, which the full constructor calls; with the parameterless
        /// constructor it stays 0, so slope terms use the absolute frequency.
        /// </summary>
        double m_refFreq;
        double m_slopeCorrTemp;
        double m_slopeCorrTempPAA;
        double m_slopeRefTemp;
        double m_systemGainTempSlope;
        double m_systemGainTempSlopePAA;
        double m_systemGainTemp;
        double m_refSystemGainTempSlope;
        double m_refSystemGainTemp;
        double m_refSlopeRefTemp;
        double m_tempFlatBxNorm;
        double m_tempOffsetBxNorm;
        double m_tempAtTimeOfCalibratorAdjust;
        double m_tempOffsetB1Norm;
        double m_driftOfCalibrator;

        double m_tempOfCurrentSystemGainAlignment;

        /// <summary>
        /// Read only in the non-aligned offset path, for bands other than RFBand0 and UWBand1; when
        /// false, that path drops its base system gain term.
        /// </summary>
        bool m_UseHighBandCalibrator;
        bool m_HighBandAlignedSystemGain;
        /// <summary>
        /// These four flags, together with the band, choose the formula number in
        /// OffsetCompensation; only the full constructor sets them.
        /// </summary>
        bool m_PreselectedTemperatureCompensation;
        bool m_PreampTemperatureCompensation;
        bool m_LowNoiseTemperatureCompensation;
        bool m_UltraLowNoiseTemperatureCompensation;
        /// <summary>
        /// True for the CXA, CXA_m and CPA families; these use the single-slope offset formula and
        /// a 50 MHz reference frequency.
        /// </summary>
        bool m_IsCxa;
        MixFreqBandRouteSelectEnum m_Band = MixFreqBandRouteSelectEnum.RFBand0;

        public TemperatureCompensation()
        {
            m_UseHighBandCalibrator = true;
            AlignedHighBand = false;
        }

        public TemperatureCompensation(double slopeTemp, double slopeRef, double systGainSlope, double systGainTemp, double refSystGainSlope,
            double refSystemGainTemp, double refSlopeRefTemp, MixFreqBandRouteSelectEnum bandOfInterest, bool presel, bool preamp, bool lowNoise, double systGainSlopePAA, double slopeTempPAA, bool ultraLowNoiseTempComp)
        {
            Band = bandOfInterest;
            SlopeCorrTemp = slopeTemp;
            SlopeRefTemp = slopeRef;
            SystemGainTempSlope = systGainSlope;
            SystemGainTemp = systGainTemp;
            RefSystemGainTempSlope = refSystGainSlope;
            RefSystemGainTemp = refSystemGainTemp;
            RefSlopeRefTemp = refSlopeRefTemp;
            SlopeCorrTempPAA = slopeTempPAA;
            SystemGainTempSlopePAA = systGainSlopePAA;
            m_PreselectedTemperatureCompensation = presel;
            m_PreampTemperatureCompensation = preamp;
            m_LowNoiseTemperatureCompensation = lowNoise;
            m_UltraLowNoiseTemperatureCompensation = ultraLowNoiseTempComp;
            // High band calibration is assumed and AlignedHighBand starts false, so offset
            // compensation takes the non-aligned formulas until a caller sets it.
            m_UseHighBandCalibrator = true;
            AlignedHighBand = false;

            //If the productFamily option does not exist, it will return an empty string.
            string productFamily = PathModelOptions.Instance.ProductFamily;
            //check the CXA / CPA product family
            if (String.Compare(productFamily, "CXA") == 0 || String.Compare(productFamily, "CXA_m") == 0 || String.Compare(productFamily, "CPA") == 0)
            {
                RefFrequency = 50.0e6; //Ref Frequency is 50 MHz for the CXA and CPA product families
                m_IsCxa = true;
            }
            else
            {
                // Any other family, including an empty one, picks the reference by band: RFBand0
                // gives 50 MHz, UWBand7 60 GHz, UWBand8 90 GHz, and every other band 4.8 GHz.
                switch (bandOfInterest)
                {
                    case MixFreqBandRouteSelectEnum.RFBand0:
                        RefFrequency = 50.0e6;
                        break;
                    case MixFreqBandRouteSelectEnum.UWBand7:
                        RefFrequency = 60.0e9;
                        break;
                    case MixFreqBandRouteSelectEnum.UWBand8:
                        RefFrequency = 90.0e9;
                        break;
                    default:
                        RefFrequency = 4.8e9;
                        break;
                }
                m_IsCxa = false;
            }
        }
        #region Properties
        /// <summary>
        /// BFCL calibration reference slope reference temperature.
        /// </summary>
        public double RefSlopeRefTemp
        {
            get { return m_refSlopeRefTemp; }
            set { m_refSlopeRefTemp = value; }
        }

        /// <summary>
        /// BFCL calibration reference fitted slope.
        /// </summary>
        public double SlopeCorrTemp
        {
            get { return m_slopeCorrTemp; }
            set { m_slopeCorrTemp = value; }
        }
        /// <summary>
        /// BFCL calibration reference fitted slope.
        /// </summary>
        public double SlopeCorrTempPAA
        {
            get { return m_slopeCorrTempPAA; }
            set { m_slopeCorrTempPAA = value; }
        }

        /// <summary>
        /// SG average temperature.
        /// </summary>
        public double SlopeRefTemp
        {
            get { return m_slopeRefTemp; }
            set { m_slopeRefTemp = value; }
        }

        /// <summary>
        /// Current SG fitted slope.
        /// </summary>
        public double SystemGainTempSlope
        {
            get { return m_systemGainTempSlope; }
            set { m_systemGainTempSlope = value; }
        }
        /// <summary>
        /// Current SG fitted slope for PA.
        /// </summary>
        public double SystemGainTempSlopePAA
        {
            get { return m_systemGainTempSlopePAA; }
            set { m_systemGainTempSlopePAA = value; }
        }

        /// <summary>
        /// Current SG average temperature.
        /// </summary>
        public double SystemGainTemp
        {
            get { return m_systemGainTemp; }
            set { m_systemGainTemp = value; }
        }

        /// <summary>
        /// Current SG fitted slope.
        /// </summary>
        public double RefSystemGainTempSlope
        {
            get { return m_refSystemGainTempSlope; }
            set { m_refSystemGainTempSlope = value; }
        }

        /// <summary>
        /// Current SG average temperature.
        /// </summary>
        public double RefSystemGainTemp
        {
            get { return m_refSystemGainTemp; }
            set { m_refSystemGainTemp = value; }
        }

        public MixFreqBandRouteSelectEnum Band
        {
            get { return m_Band; }
            set { m_Band = value; }
        }

        /// <summary>
        /// Write-only; changing it after construction shifts every slope compensation result, since
        /// both slope methods subtract it from freq.
        /// </summary>
        public double RefFrequency
        {
            set { m_refFreq = value; }
        }

        /// <summary>
        /// Write-only switch that only the non-aligned offset path reads.
        /// </summary>
        public bool HighBandCalibrator
        {
            set { m_UseHighBandCalibrator = value; }
        }

        /// <summary>
        /// When true, non-CXA offset compensation uses the formula number chosen by
        /// OffsetCompensation.
        /// </summary>
        public bool AlignedHighBand
        {
            get { return m_HighBandAlignedSystemGain; }
            set { m_HighBandAlignedSystemGain = value; }
        }

        public double TempFlatBxNorm
        {
            get { return m_tempFlatBxNorm; }
            set { m_tempFlatBxNorm = value; }
        }

        public double TempAtTimeOfCalibratorAdjust
        {
            get { return m_tempAtTimeOfCalibratorAdjust; }
            set { m_tempAtTimeOfCalibratorAdjust = value; }
        }

        public double TempOffsetB1Norm
        {
            get { return m_tempOffsetB1Norm; }
            set { m_tempOffsetB1Norm = value; }
        }

        public double TempOffsetBxNorm
        {
            get { return m_tempOffsetBxNorm; }
            set { m_tempOffsetBxNorm = value; }
        }

        public double DriftOfCalibrator
        {
            get { return m_driftOfCalibrator; }
            set { m_driftOfCalibrator = value; }
        }

        public double TempOfCurrentSystemGainAlignment
        {
            get { return m_tempOfCurrentSystemGainAlignment; }
            set { m_tempOfCurrentSystemGainAlignment = value; }
        }

        #endregion

        #region Methods

        
        /// <summary>
        /// Temperature slope compensation for PA boards.
        /// </summary>
        /// <param name="currentTemp">Current PA Temperature</param>
        /// <returns>Power measurement temperature compensation</returns>
        public double CalculateTemperatureSlopeCompensationPAA(double currentTemp, double freq)
        {
            // Sum of two slope terms over the same frequency offset in GHz: the PAA slope against
            // SlopeRefTemp and the main slope against RefSystemGainTemp. For example, freq 10 GHz
            // against a 4.8 GHz reference gives 5.2; with currentTemp 30, SlopeRefTemp 25 and
            // SlopeCorrTempPAA 0.01, the first term is 5 * 5.2 * 0.01 = 0.26.
            double freqDiv = (freq - m_refFreq);
            double slopeCompensation = 0;
            PathModelOptions options = PathModelOptions.Instance; //no worries about errors because a default case is always provided.
            // Without the PAA option the result is 0 whatever the inputs.
            if (options.IsOption("PAA"))
            {
                freqDiv /= 1.0e9;
                double tempDiv = currentTemp - m_slopeRefTemp;
                double slopeCompensationAux = tempDiv * freqDiv * m_slopeCorrTempPAA;
                tempDiv = currentTemp - RefSystemGainTemp;
                double slopeCompensationMain = tempDiv * freqDiv * m_slopeCorrTemp;
                slopeCompensation = slopeCompensationAux + slopeCompensationMain;
            }
            return slopeCompensation;
        }
        /// <summary>
        /// Offset counterpart of the PAA slope method: the PAA gain slope times the distance from
        /// SlopeRefTemp, plus the main gain slope times the distance from RefSystemGainTemp; the
        /// result is 0 without the PAA option.
        /// </summary>
        public virtual double CalculateTemperatureOffsetCompensationPAA(double currentTemp)
        {
            double offsetCompensation = 0;
            PathModelOptions options = PathModelOptions.Instance; //no worries about errors because a default case is always provided.
            if (options.IsOption("PAA"))
            {
                double tempDiv = currentTemp - SlopeRefTemp;
                double compensationSlopeAux = tempDiv * SystemGainTempSlopePAA;
                tempDiv = currentTemp - RefSystemGainTemp;
                double compensationSlope = tempDiv * SystemGainTempSlope;
                offsetCompensation = compensationSlopeAux + compensationSlope;
            }
            return offsetCompensation;
        }

        /// <summary>
        /// Temperature compensation for slope alignment.
        /// </summary>
        /// <param name="currentTemp">Current power head temperature.</param>
        /// <returns>Power Measurement temperature compensation</returns>
        public double CalculateTemperatureSlopeCompensation(double currentTemp, double freq)
        {
            // Single slope term, (currentTemp - SlopeRefTemp) times the frequency offset in GHz
            // times SlopeCorrTemp; it ignores product family and PAA, and is 0 at the reference
            // frequency or at SlopeRefTemp.
            double freqDiv = (freq - m_refFreq);
            double tempDiv = currentTemp - m_slopeRefTemp;
            freqDiv /= 1.0e9;

            return (tempDiv * freqDiv * m_slopeCorrTemp);
        }

        /// <summary>
        /// Temperature compensation for NF and offset board.
        /// </summary>
        /// <param name="currentTemp">MCS temperature sensor measurement.</param>
        /// <returns>Power Measurement temperature compensation</returns>
        public virtual double CalculateTemperatureOffsetCompensation(double currentTemp)
        {
            // CXA families use (currentTemp - RefSystemGainTemp) * SystemGainTempSlope. Other
            // families with AlignedHighBand use the numbered formula below, and otherwise the
            // reference slope formula, with an optional preselect term.
            double tempComp = 0.0;
            string productFamily = PathModelOptions.Instance.ProductFamily;

            if (!m_IsCxa)
            {
                if (AlignedHighBand) // sysgain
                {
                    // Example for formula 2: currentTemp 40, SystemGainTemp 30,
                    // SystemGainTempSlope 0.02, TempAtTimeOfCalibratorAdjust 25 and
                    // DriftOfCalibrator 0.01 give 10 * 0.02 + 5 * 0.01 = 0.25.
                    switch (OffsetCompensation)
                    {
                        case 1:
                            tempComp = (currentTemp - SlopeRefTemp) * SystemGainTempSlope;
                            break;
                        case 2:
                            tempComp = (currentTemp - SystemGainTemp) * SystemGainTempSlope +
                                (SystemGainTemp - TempAtTimeOfCalibratorAdjust) * DriftOfCalibrator;
                            break;
                        case 3:
                            // Formula 3 is formula 2 plus a correction for how far the current
                            // slope has moved from the reference slope, weighted by SystemGainTemp
                            // - SlopeRefTemp.
                            tempComp = (currentTemp - SystemGainTemp) * SystemGainTempSlope +
                                (SystemGainTemp - TempAtTimeOfCalibratorAdjust) * DriftOfCalibrator +
                                (SystemGainTemp - SlopeRefTemp) * (SystemGainTempSlope - RefSystemGainTempSlope);
                            break;
                        case 4:
                            // Formula 4 uses the reference slope for the live temperature change,
                            // and the B1 normalized offset for the gap between SystemGainTemp and
                            // TempFlatBxNorm.
                            tempComp = (currentTemp - SystemGainTemp) * RefSystemGainTempSlope +
                                (SystemGainTemp - TempFlatBxNorm) * TempOffsetB1Norm;
                            break;
                        case 5:
                            // Formula 5 uses the current slope, and scales the gap to
                            // TempFlatBxNorm by TempOffsetBxNorm plus the slope difference.
                            tempComp = (currentTemp - SystemGainTemp) * SystemGainTempSlope +
                                (SystemGainTemp - TempFlatBxNorm) * (TempOffsetBxNorm + SystemGainTempSlope - RefSystemGainTempSlope);
                            break;
                        // A formula number of 0 lands here and gives no compensation.
                        default:
                            tempComp = 0;
                            break;
                    }
                }
                else  // compensation using C23 with D36 constants
                {
                    // Calculate the system gain temperature compensation first
                    tempComp = currentTemp - RefSystemGainTemp;
                    tempComp *= RefSystemGainTempSlope;

                    // If Band is greater than Band 0, then we need to include the preselect table compensation
                    // Add the preselect table compensation
                    if ((Band != MixFreqBandRouteSelectEnum.UWBand1) && (Band != MixFreqBandRouteSelectEnum.RFBand0))
                    {
                        // With the high band calibrator switched off, the base term is discarded,
                        // which leaves only the preselect slope-difference term.
                        if (!m_UseHighBandCalibrator)
                        {
                            tempComp = 0;
                        }
                        // Example: currentTemp 35, SlopeRefTemp 25, SystemGainTempSlope 0.03 and
                        // RefSystemGainTempSlope 0.02 add 10 * 0.01 = 0.1.
                        tempComp += (currentTemp - SlopeRefTemp) * (SystemGainTempSlope - RefSystemGainTempSlope);
                    }
                }
            }
            else
            {
                // CXA families ignore AlignedHighBand, the band and all the flags.
                tempComp = currentTemp - RefSystemGainTemp;
                tempComp *= SystemGainTempSlope;
            }
                
            return tempComp;
        }

        /// <summary>
        /// Checks run in order and the first true one wins, so RFBand0 always gets 2, and formula 1
        /// takes any other band with preselect and no amplifier flag set. By these tests every
        /// combination of band and flags returns a number from 1 to 5.
        /// </summary>
        private int OffsetCompensation
        {
            get
            {
                // Band is not zero (greater than 0), Band is a preselect band so we need to add the preselect table compensation
                if (m_Band != MixFreqBandRouteSelectEnum.RFBand0 && m_PreselectedTemperatureCompensation &&
                    !m_PreampTemperatureCompensation && !m_LowNoiseTemperatureCompensation && !m_UltraLowNoiseTemperatureCompensation)
                    return 1;
                // Band is zero or Band1 and not preselect, add D36 constants to the current temperature
                else if (m_Band == MixFreqBandRouteSelectEnum.RFBand0 || (m_Band == MixFreqBandRouteSelectEnum.UWBand1 && !m_PreselectedTemperatureCompensation))
                    return 2;
                // Band = 1 to 4 and not preselect, add D39 constants
                else if (m_Band != MixFreqBandRouteSelectEnum.RFBand0 && m_Band != MixFreqBandRouteSelectEnum.UWBand1 && !m_PreselectedTemperatureCompensation)
                    return 3;
                // b1 and preselect temp compensation, D43 constants
                else if (m_Band != MixFreqBandRouteSelectEnum.RFBand0 && m_Band == MixFreqBandRouteSelectEnum.UWBand1 && m_PreselectedTemperatureCompensation && 
                    (m_PreampTemperatureCompensation || m_LowNoiseTemperatureCompensation || m_UltraLowNoiseTemperatureCompensation))
                    return 4;
                // b1 and else and preselect temp comp and (postamp or lownoiseamp or ultralownoiseamp), D45
                else if (m_Band != MixFreqBandRouteSelectEnum.RFBand0 && m_Band != MixFreqBandRouteSelectEnum.UWBand1 && m_PreselectedTemperatureCompensation &&
                    (m_PreampTemperatureCompensation || m_LowNoiseTemperatureCompensation || m_UltraLowNoiseTemperatureCompensation))
                    return 5;
                else
                    return 0;
            }
        }
        #endregion

    }
}
