using System;
using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.AlignData;


namespace HADS
{
    /// <summary>
    /// Uses the external usb preamp to perform the RF compensation.
    /// In this compensation scheme, the preamp gain is separated from the rest of the path
    /// Since the preamp can be an external device with a potentially different connector than the input connector for the instrument,
    ///     this implementation ignores the preamp during analog path ranging, and includes the preamp
    ///     correction in the data points that are passed in for Sweep Query.
    ///     In this implementation, the preamp correction is included in the amp cor info
    /// </summary>
    [CompensatorTypeAttribute(CompensatorAttributeType.CompensatorType.ExternalUsbPreampCompensator, CompensatorAttributeType.CompensatorImplementationType.SoftwareCompensation)]
    public class ExternalUsbPreampCompensator : CompensatorHw 
    {
        private double m_MinFreq;
        private double m_MaxFreq;
        private bool m_Expired;
        private int m_NumPoints;
        private ExternalUsbPreamp m_ExternalUsbPreamp;

        //Frequency,Gain and 50Ohm Match Cal files are required. NF CorDataIndex is optional.
        //Gain of preamp changes temperature, requires 50 Ohm Match and NF CorDataIndex
        //to be checked over temp
        private BasicCalFile m_ExtUsbFrequenciesFile;
        private BasicCalFile m_ExtUsbGainFile;
        private BasicCalFile m_ExtUsbMatchFile;
        private BasicCalFile m_ExtUsbNoiseFigureFile;
        private Boolean m_CorrectionsDirty;
        private double[] m_CorrFreqs;
        private double[] m_CorrAmps;
        private double[] m_NFAmps;
        private int m_CorrectionPoints;

        //Overload threshold calculation limits
        private Int32 m_PreampSelfOLLimit;
        private Int32 m_OLLowBandNominal;
        private Int32 m_OLLowBandPreamp;
        private Int32 m_OLLowBandEAtten;
        private Int32 m_OLHiBandNominal;
        private Int32 m_OLHiBandPreamp;
        private Int32 m_OLHiBandLnp;
        private Int32 m_OLHiBandMpb;
        private Int32 m_OLDetectorSensitivity;


        /// <summary>
        /// Constructor of ExternalUsbPreampCompensator
        /// </summary>
        public ExternalUsbPreampCompensator()
        {
            // Starts expired and dirty, so the first use loads data from the cal files.
            m_Expired = true;
            m_NumPoints = 0;
            m_CorrectionsDirty = true;
        }


        #region Properties

        /// <summary>
        /// Gets the current minimum number of trace points at which the compensation is required.
        /// </summary>
        public Int32 NumPoints
        {
            get
            {
                return m_NumPoints;
            }
            set
            {
                m_NumPoints = value;
            }
        }

        /// <summary>
        /// Gets the current minimum frequency at which the compensation is required.
        /// </summary>
        public Double MinFreq
        {
            get
            {
                return m_MinFreq;
            }
            set
            {
                m_MinFreq = value;
            }
        }

        /// <summary>
        /// Gets the current maximum frequency at which the compensation is required.
        /// </summary>
        public Double MaxFreq
        {
            get
            {
                return m_MaxFreq;
            }
            set
            {
                m_MaxFreq = value;
            }
        }

        /// <summary>
        /// Gets the expiration status of the compensation.
        /// </summary>
        public Boolean Expired
        {
            get
            {
                return m_Expired;
            }
            set
            {
                m_Expired = value;
            }
        }

        /// <summary>
        /// Gets the list of frequencies at which correction data is available.
        /// </summary>
        public Double[] CorrectionFrequencies
        {
            get
            {
                return m_CorrFreqs;
            }
        }

        /// <summary>
        /// Gets the list of RF correction factors. These load corrections only, not preamp gain.
        /// The preamp gain is subtracted from the answers in GetRfCorAtFreq to give the loadcorrection.
        /// The preamp gain as a Power is the reciprocal of this correction, and it can be measured using the GetPreampGainAsPower method.
        /// If desired, the total system gain can be found using the CorrectionFrequencies and RFCorrections propeties
        /// as inputs to the flatness computation that the system performs when the compensator is expired.
        /// </summary>
        public Double[] RFCorrections
        {
            get
            {
                return m_CorrAmps;
            }
        }

        /// <summary>
        /// Gets the list of NF correction factors
        /// </summary>
        public Double[] NFCorrections
        {
            get
            {
                return m_NFAmps;
            }
        }

        #endregion

        /// <summary>
        /// Initializes the compensator
        /// </summary>
        /// <param name="hwMgr">HardwareManager</param>
        public override void Bind(HardwareManager hwMgr)
        {
            m_ExternalUsbPreamp = (hwMgr.GetHardware("ExternalUsbPreamp")) as ExternalUsbPreamp;
        }

        /// <summary>
        /// Initializes the compensator
        /// </summary>
        public override void Init()
        {
            m_ExtUsbFrequenciesFile = (BasicCalFile)AlignDataFactory.Instance.GetCalFile("ExternalUsbPreampFrequencies");
            m_ExtUsbGainFile = (BasicCalFile)AlignDataFactory.Instance.GetCalFile("ExternalUsbPreampGain");
            m_ExtUsbMatchFile = (BasicCalFile)AlignDataFactory.Instance.GetCalFile("ExternalUsbPreampMatch");
            m_ExtUsbNoiseFigureFile = (BasicCalFile)AlignDataFactory.Instance.GetCalFile("ExternalUsbPreampNoiseFigure");
            m_ExtUsbFrequenciesFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(ExternalUsbFrequenciesFileChanged);
            m_ExtUsbGainFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(ExternalUsbGainFileChanged);
            m_ExtUsbNoiseFigureFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(ExternalUsbNFFileChanged);

            //read overload thresholds
            BasicCalFile ExtUsbPramplimitsCalFile = (AlignDataFactory.Instance.GetCalFile("ExternalUsbPreampOverloadLimits") as BasicCalFile);
            Dictionary<int, double> OLValues = ExtUsbPramplimitsCalFile.GetTable();
            // The preamp's own overload limit; it caps the final threshold.
            m_PreampSelfOLLimit = (Int32)(m_ExternalUsbPreamp.OverloadLimit);
            // Table entries 2 through 9 hold the threshold limits. A missing key throws
            // KeyNotFoundException.
            m_OLLowBandNominal = (System.Int32)OLValues[2];
            m_OLLowBandPreamp = (System.Int32)OLValues[3];
            m_OLLowBandEAtten = (System.Int32)OLValues[4];
            m_OLHiBandNominal = (System.Int32)OLValues[5];
            m_OLHiBandPreamp = (System.Int32)OLValues[6];
            m_OLHiBandLnp = (System.Int32)OLValues[7];
            m_OLHiBandMpb = (System.Int32)OLValues[8];
            m_OLDetectorSensitivity = (System.Int32)OLValues[9];

            //Update correction arrays
            GetCorrectionsFromCalFiles();
        }

        /// <summary>
        /// Dismisses the compensator
        /// </summary>
        public override void Dismiss()
        {
            
        }

        /// <summary>
        /// Get the RFCorrection at the specified frequency
        /// </summary>
        /// <param name="freq"></param>
        /// <returns></returns>
        public Double GetRFCorAtFreq(Double freq)
        {
            if (m_CorrectionsDirty)
            {
                GetCorrectionsFromCalFiles();
            }

            // The sign is negated: the stored gain data becomes a correction that cancels the
            // preamp gain.
            return -FreqRespUtility.Instance.DetermineValue(m_CorrFreqs, m_CorrAmps, freq);
        }

        
        public Double GetRFTempCompAtFreq(Double freq)
        {
            return -m_ExternalUsbPreamp.GetFlatnessTempCorrection(freq);
        }

        /// <summary>
        /// Get the Preamp Gain at the specified frequency,
        /// including the temperature compensation
        /// </summary>
        /// <param name="freq"></param>
        /// <returns></returns>
        public Double GetPreampGainAsPower(Double freq)
        {
            // Undoing the negation of both correction terms gives the gain in dB. Example: 20 dB
            // gives 10^(20/10) = 100.
            Double GainInDB = -(GetRFCorAtFreq(freq) + GetRFTempCompAtFreq(freq));
            return Math.Pow(10.0, GainInDB / 10.0);
        }

        /// <summary>
        /// Get the NFCorrection at the specified frequency, 
        /// including the nominal NF, for the combined system
        /// </summary>
        /// <param name="freq"></param>
        /// <returns></returns>
        public Double GetNFCorAtFreq(Double freq)
        {
            if (m_CorrectionsDirty)
            {
                GetCorrectionsFromCalFiles();
            }

            return FreqRespUtility.Instance.DetermineValue(m_CorrFreqs, m_NFAmps, freq);
        }

        
        public Double GetNFTempCompAtFreq(Double freq)
        {
            return m_ExternalUsbPreamp.GetNFTempCorrection(freq);
        }


        /// <summary>
        /// Returns the expected NoiseDensity of the external USB preamp as measured at the input
        /// in NPRU units
        /// </summary>
        /// <param name="frequency"></param>
        /// <returns></returns>
        public Double GetNoiseDensity_NPRU(Double frequency)
        {
            // Thermal noise density at room temperature in dBm/Hz. Adding the noise figure gives
            // the input noise density in dBm/Hz.
            Double Kboltzman = -173.98; //dBm/Hz
            Double NoiseFigure = GetNFCorAtFreq(frequency) + GetNFTempCompAtFreq(frequency);
            Double NoiseFigure_dB = NoiseFigure + Kboltzman;
            // Adding 150 dB before converting from dB to a linear power ratio sets the NPRU scale.
            // Example: NF 5 dB gives -168.98 + 150 = -18.98, which is about 0.0126.
            return Math.Pow(10.0, (NoiseFigure_dB + 150.0) / 10.0);
        }

        /// <summary>
        /// Sets up the overload thresholds based on the preamp, eatten, lownoisepath and preselector bypass settings
        /// returns false if self overload is to be turned off
        /// </summary>
        public Boolean SetupOverloadThreshold(IList<FreqRespBand> flatnessBands, List<Boolean> preamp, Int32 MechAttenSetting, Int32 EAttenSetting, Boolean lowNoisePath, Boolean preselectorBypass)
        {
            // Returns false with no preamp bound; the overload detector is not touched.
            if (m_ExternalUsbPreamp == null) return false;

            Boolean lowBandUsed = false;
            Boolean hiBandUsed = false;
            foreach (FreqRespBand band in flatnessBands)
            {
                if (band.MixingBand == MixFreqBandRouteSelectEnum.RFBand0)
                {
                    lowBandUsed = true;
                }
                else
                {
                    hiBandUsed = true;
                }
            }

            //get low band threshold
            Int32 preampSensitivityLimit = Int32.MaxValue;

            // Each rule that applies lowers the limit by taking the minimum. The high band falls
            // back to its nominal limit when none of its other rules applies.
            if (lowBandUsed)
            {
                if (preamp.Contains(true))
                {
                    preampSensitivityLimit = Math.Min(preampSensitivityLimit, m_OLLowBandPreamp);
                }

                //if available, and in use use eaten value
                if (EAttenSetting == -1)
                {
                    preampSensitivityLimit = Math.Min(preampSensitivityLimit, m_OLLowBandNominal);
                }
                if (EAttenSetting >= 0)
                {
                    Int32 eatt = Math.Min(m_OLLowBandEAtten + EAttenSetting, 20);
                    preampSensitivityLimit = Math.Min(preampSensitivityLimit, eatt);
                }
            }

            //get high band threshold
            if (hiBandUsed)
            {
                if (preamp.Contains(true))
                {
                    preampSensitivityLimit = Math.Min(preampSensitivityLimit, m_OLHiBandPreamp);
                }
                if (lowNoisePath)
                {
                    preampSensitivityLimit = Math.Min(preampSensitivityLimit, m_OLHiBandLnp);
                }
                if (preselectorBypass)
                {
                    preampSensitivityLimit = Math.Min(preampSensitivityLimit, m_OLHiBandMpb);
                }
                if (!preamp.Contains(true) && !lowNoisePath && !preselectorBypass)
                {
                    preampSensitivityLimit = Math.Min(preampSensitivityLimit, m_OLHiBandNominal);
                }
            }

            //account for mechAtten
            preampSensitivityLimit += MechAttenSetting;
            // The result is raised to at least the detector sensitivity, then capped at the
            // preamp's self-overload limit.
            Int32 sensitivitywCal = Math.Max(preampSensitivityLimit, m_OLDetectorSensitivity);//valid detector sens size

            //limit sensitivity to self OL max setting for this preamp
            Int32 OlSettingToUse = Math.Min(sensitivitywCal, m_PreampSelfOLLimit);

            //set up overload
            m_ExternalUsbPreamp.SetOverloadDetector(OlSettingToUse);

            return true;
        }

        #region Protected
        
        /// <summary>
        /// Get the correction data from the cal files
        /// </summary>
        protected void GetCorrectionsFromCalFiles()
        {
            //We are working with 2D caldata: pt#0= revision, pt#1=#pts pt#2-n=data
            Int32 offset = 2;

            //get frequency correction data
            Dictionary<Int32, Double> freqValues = m_ExtUsbFrequenciesFile.GetTable();
            

            m_CorrectionPoints = (Int32)freqValues[1];
            m_CorrFreqs = new Double[m_CorrectionPoints];

            for (Int32 i = 0; i < m_CorrectionPoints; i++) 
            {
                m_CorrFreqs[i] = freqValues[i + offset];
            }

            //get RF gain correction data
            Dictionary<Int32, Double> gainValues = m_ExtUsbGainFile.GetTable();
            m_CorrAmps = new Double[m_CorrectionPoints];

            for (Int32 i = 0; i < m_CorrectionPoints; i++)
            {
                m_CorrAmps[i] = gainValues[i + offset];
            }

            //get NF correction data
            Dictionary<Int32, Double> nfValues = m_ExtUsbNoiseFigureFile.GetTable();
            m_NFAmps = new Double[m_CorrectionPoints];

            for (Int32 i = 0; i < m_CorrectionPoints; i++)
            {
                m_NFAmps[i] = nfValues[i + offset];
            }

            // The dirty flag is cleared before the range update. The min and max frequencies take
            // the first and last points, which assumes the frequencies are in ascending order. -1
            // means there is no data.
            m_CorrectionsDirty = false;

            //update min and max frequency range
            if (m_CorrectionPoints > 0)
            {
                m_MaxFreq = m_CorrFreqs[m_CorrectionPoints - 1];
                m_MinFreq = m_CorrFreqs[0];
            }
            else
            {
                m_MaxFreq = -1;
                m_MinFreq = -1;
            }
        }

        /// <summary>
        /// change event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExternalUsbFrequenciesFileChanged(Object sender, CalFileChangedEventArgs e)
        {
            // Changes with index 0 are ignored. Any later change marks the data dirty, and it is
            // reloaded on the next lookup.
            if (e.Index > 0)//ignore startup changes.
            {
                m_CorrectionsDirty = true;
            }
        }

        /// <summary>
        /// change event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExternalUsbGainFileChanged(Object sender, CalFileChangedEventArgs e)
        {
            if (e.Index > 0)//ignore startup changes.
            {
                m_CorrectionsDirty = true;
            }
        }

        /// <summary>
        /// change event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExternalUsbNFFileChanged(Object sender, CalFileChangedEventArgs e)
        {
            if (e.Index > 0)//ignore startup changes.
            {
                m_CorrectionsDirty = true;
            }
        }
        #endregion Protected

    }
}
