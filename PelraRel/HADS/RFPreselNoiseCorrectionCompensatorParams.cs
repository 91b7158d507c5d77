/*
 * Holds noise-correction settings for the RF preselector path by adding per-band tables (preamp
 * gain, low-noise preamp gain, flatness variation), a preamp mode flag and a second-input flag to
 * the base parameters. Each per-band getter reads 0.0 for a band that was never set. CopyFrom
 * copies the base state through base.CopyFrom and then only the second-input flag.
 * CopyNoiseCorrParams copies shared settings from any base parameter object and leaves this
 * class's own fields unchanged.
 */
using System;
using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.SA.BackusDsp;

namespace HADS
{
    public class RFPreselNoiseCorrectionCompensatorParams : NoiseCorrectionCompensatorParams
    {
        /// <summary>
        /// Preamp gain in dB per preselector band; a band with no entry reads as 0.0.
        /// </summary>
        private Dictionary<RFPreselectorBand, double> m_RFPreselPreampGain;
        private Dictionary<RFPreselectorBand, double> m_RFPreselFlatnessVariation;

        //flag to store the rfp input used while taking the readings
        private bool m_RfPreselSecondInputSelected;

        /// <summary>
        /// Starts false in the constructor and changes only through SetRFPreselPreampMode.
        /// </summary>
        private bool m_rfpPreampMode;

        /// <summary>
        /// Low-noise preamp gain in dB per band, kept apart from the standard preamp gain table.
        /// </summary>
        private Dictionary<RFPreselectorBand, double> m_RFPreselLowNoisePreampGain;

        /// <summary>
        /// All three tables start empty, so the Set methods can add entries without a null check;
        /// the second-input flag keeps its default of false.
        /// </summary>
        public RFPreselNoiseCorrectionCompensatorParams()
            : base()
        {
            m_RFPreselPreampGain = new Dictionary<RFPreselectorBand, double>();
            m_RFPreselFlatnessVariation = new Dictionary<RFPreselectorBand, double>();
            m_RFPreselLowNoisePreampGain = new Dictionary<RFPreselectorBand, double>();
            m_rfpPreampMode = false;
        }

        public bool RfPreselSecondInputSelected
        {
            get
            {
                return m_RfPreselSecondInputSelected;
            }

            set
            {
                m_RfPreselSecondInputSelected =  value;
            }
        }

        /// <summary>
        /// The per-band tables and the preamp mode are not copied here, so they keep whatever
        /// values this instance already holds.
        /// </summary>
        public void CopyFrom(RFPreselNoiseCorrectionCompensatorParams source)
        {
            base.CopyFrom(source);
            // extract fields based on type
            this.m_RfPreselSecondInputSelected = source.m_RfPreselSecondInputSelected;
        }

        /// <summary>
        /// Accepts a plain base-class instance, so shared settings can be taken from a
        /// non-preselector configuration; none of this class's own fields change.
        /// </summary>
        public void CopyNoiseCorrParams(NoiseCorrectionCompensatorParams Params)
        {
            // Settings
            AvgType = Params.AvgType;
            Detector1 = Params.Detector1;
            Detector2 = Params.Detector2;
            Detector3 = Params.Detector3;
            Detector4 = Params.Detector4;
            EAttenSetting = Params.EAttenSetting;
            EAttenState = Params.EAttenState;
            MechAttenSetting = Params.MechAttenSetting;
            PreSelectorState = Params.PreSelectorState;
            RBW = Params.RBW;
            Span = Params.Span;
            SweepPoints = Params.SweepPoints;
            SweepTime = Params.SweepTime;
            SweptMode = Params.SweptMode;
            VBW = Params.VBW;
            RBWType = Params.RBWType;
            NumDetectors = Params.NumDetectors;

            // Configurations
            NBWFactor = Params.NBWFactor;
            LowBandSwitchOff = Params.LowBandSwitchOff;
            IFStepGainState = Params.IFStepGainState;

            ADCDither = Params.ADCDither;

            LowNoisePreampEnabled = Params.LowNoisePreampEnabled;

            // Input State
            SignalInput = Params.SignalInput;
            DCCoupled = Params.DCCoupled;

            FullBandMechAttenSetting = Params.FullBandMechAttenSetting;
            IFType = Params.IFType;
            PrefilterBW = Params.PrefilterBW;
            
            // Dual IF setting
            DualIFSetting = Params.DualIFSetting;
        }

        #region Preamp state
        public void SetRFPreselPreampGain(RFPreselectorBand band, double preampInDB)
        {
            // Indexer assignment adds a new entry or overwrites the old one, so setting the same
            // band twice keeps only the last value.
            m_RFPreselPreampGain[band] = preampInDB;
        }

        public double GetRFPreselPreampGain(RFPreselectorBand band)
        {
            // Checking ContainsKey first avoids a KeyNotFoundException; for example, a band that
            // was never set returns 0.0.
            if (m_RFPreselPreampGain.ContainsKey(band))
                return m_RFPreselPreampGain[band];
            else
                return 0.0;
        }

        public void SetRFPreselLowNoisePreampGain(RFPreselectorBand band, double preampInDB)
        {
            m_RFPreselLowNoisePreampGain[band] = preampInDB;
        }

        public double GetRFPreselLowNoisePreampGain(RFPreselectorBand band)
        {
            if (m_RFPreselLowNoisePreampGain.ContainsKey(band))
                return m_RFPreselLowNoisePreampGain[band];
            else
                return 0.0;
        }

        public void SetRFPreselPreampMode(bool preamp)
        {
            m_rfpPreampMode = preamp;
        }

        public bool GetRFPreselPreampMode()
        {
            return m_rfpPreampMode;
        }

        #endregion

        #region Flatness variation

        public void SetRFPreselFlatnessVariation(RFPreselectorBand band, double flatnessVar)
        {
            // Overwrites any earlier value for the same band, as the gain setters do.
            m_RFPreselFlatnessVariation[band] = flatnessVar;
        }

        public double GetRFPreselFlatnessVariation(RFPreselectorBand band)
        {
            if (m_RFPreselFlatnessVariation.ContainsKey(band))
                return m_RFPreselFlatnessVariation[band];
            else
                return 0.0;
        }
        #endregion

    }
}
