using System;
using System.Linq;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    public class SecondLOP2 : SecondLO
    {
        double[] m_TuningCurveCoefficients;
        double[] m_rangeValues;
        double m_PhaseDetSensitivity;


        public SecondLOP2()
        {
            // Holds 8 polynomial coefficients, filled from calibration rows 1 to 8.
            m_TuningCurveCoefficients = new double[8];
            // Gain range values are indexed by calibration row. Slot 0 stays unused.
            m_rangeValues = new double[16];
            //Specific case of a tuned VCO.
            PhaseDetSensitivity = 0;
        }

        public override DROTuneSource DROTuneSelection
        {
            get
            {
                return m_DROTuneSelection; 
            }

            set
            {
                // When m_sync is set, the latch is rewritten even if the selection is unchanged,
                // so the hardware is brought back in line with the cached value.
                if ((m_DROTuneSelection != value) || m_sync)
                {
                    m_DROTuneSelection = value;
                    switch (m_DROTuneSelection)
                    {
                        case SecondLO.DROTuneSource.InternalPLL:

                            // A value of 0 on the latch selects the internal phase-locked loop.
                            DROTuneSelectLatch.Set(0, false);
                            break;

                        case SecondLO.DROTuneSource.StaticTune:
                            //Always enable "pulse mode" since we are using a "tuned VCO", meaning
                            //the VCO on this module is already tuned to the desired frequency

                            DROTuneSelectLatch.Set(15, false);  //Enable bit when setting in static-mode
                            break;
                    }
                }
            }
        }

        public virtual double PhaseDetSensitivity
        {
            get {
                return m_PhaseDetSensitivity;
            }

            set 
            {
                // When m_sync is set, the value is reassigned even if it is unchanged.
                if ((m_PhaseDetSensitivity != value) || m_sync)
                {
                    m_PhaseDetSensitivity = value;
                }
            }
        }

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            BasicCalFile lBasicCalFile; //CalFiles file from database to be polled from.

            //*** Get Calibration Data for SecondLOLoopBandwidth
            lBasicCalFile = AlignDataFactory.Instance.GetCalFile("SecondLOLoopBandwidth") as BasicCalFile;

            // Each handler is attached only if its calibration file exists. If a file is missing,
            // the matching fields keep their constructor defaults.
            if (lBasicCalFile != null)
                lBasicCalFile.ItemChanged += SecondLOLoopBandwidthRowChanged;

            lBasicCalFile = AlignDataFactory.Instance.GetCalFile("SecondLOTuningCurve") as BasicCalFile;

            if (lBasicCalFile != null)
                lBasicCalFile.ItemChanged += SecondLOTuningCurveRowChanged;

            lBasicCalFile = AlignDataFactory.Instance.GetCalFile("SecondLOPhaseDetSensitivity") as BasicCalFile;

            if (lBasicCalFile != null)
                lBasicCalFile.ItemChanged += SecondLOPhaseDetSensitivityRowChanged;

            lBasicCalFile = AlignDataFactory.Instance.GetCalFile("SecondLOPllGainRange") as BasicCalFile;

            if (lBasicCalFile != null)
                lBasicCalFile.ItemChanged += SecondLOPllGainRangeRowChanged;

        }

        protected override void Calculate4800MHZPllGainSetting()
        {
            double lPLLGainValue;
            double lgainStep = 30000;
            double phaseDetSensitivity_volts = PhaseDetSensitivity; //PhaseDetSensitivity in V/rad
            double slopeAtThisVoltage = DetermineSlopeAtTuneVoltage(); //Slope at the tune voltage in Hz/V

            // Worked example: 30000 / (0.5 V/rad * 200000 Hz/V) = 0.3, and 20*log10(0.3) is about
            // -10.5 dB. That value is then matched against the range table.
            lPLLGainValue = lgainStep / (phaseDetSensitivity_volts * slopeAtThisVoltage);
            lPLLGainValue = 20 * Math.Log10(lPLLGainValue);

            RatioIndex lBestRatio;
            int[] lPLLPgainSettings = new int[16];
            //---Populate settings array
            for (int i = 0; i < lPLLPgainSettings.Length; i++) // 0 - 15
            {
                lPLLPgainSettings[i] = i + 1; // 1 - 16
            }

            //Set PLLGain, 
            lBestRatio = FindBestRatio(lPLLGainValue);  //look up best PLL gain setting based on computed gain value  
            
            // A best index i from 1 to 15 selects drive level i+1. Index 0 is never returned
            // because the search starts at 1.
            PLLGainDriveLevel = lPLLPgainSettings[lBestRatio.Index];
        }


        //Convert the 2nd LO APT curve data from coefficients to value          
        protected void SecondLOTuningCurveRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int rowIndex = e.Index; // used for Tuning Curve Coeffecients
            double coefficient = e.Value;// used for TuningCurveCoefficients 

            //Store APT pol coefficients
            if (rowIndex > 0)  //Check for valid coefficients
            {
                // Calibration row r is stored in slot r-1, so row 1 is the constant term and row 2
                // is the linear term. Row 0 is ignored.
                m_TuningCurveCoefficients[rowIndex - 1] = coefficient; //Store CalFile Coefficients.
            }
        }

        protected void SecondLOLoopBandwidthRowChanged(object sender, CalFileChangedEventArgs e)
        {
            double value = e.Value;
            int rowIndex = e.Index; // used for DROTuneVoltage
            if (rowIndex > 0)  //Check for valid coefficients
            {
                DROTuneVoltage = value;
                // Only a loop bandwidth change triggers recalculation. Changes to the tuning
                // curve, detector sensitivity or gain ranges take effect on the next loop
                // bandwidth update, so that row should be loaded after the others.
                Calculate4800MHZPllGainSetting();//Recalculate PLLgainLevel.
            }
        }

        protected void SecondLOPhaseDetSensitivityRowChanged(object sender, CalFileChangedEventArgs e)
        {
            double value = e.Value;
            int rowIndex = e.Index;
            // Row 0 is ignored. Any later row overwrites the single sensitivity value, so the last
            // row applied wins.
            if (rowIndex > 0)
            {
                PhaseDetSensitivity = value;
            }
        }

        protected void SecondLOPllGainRangeRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int rowIndex = e.Index; // used for setting the m_rangeValue for that index
            double value = e.Value; // used for setting the m_rangeValue for that index

            // Row 0 and rows past the 16-slot table are dropped silently.
            if (m_rangeValues != null && rowIndex > 0 && rowIndex < m_rangeValues.Length)
            {
                m_rangeValues[rowIndex] = value;
            }
        }

        // local members
        //Determine a slope value at the tune voltage
        private double DetermineSlopeAtTuneVoltage()
        {
            double curveTuneValues = 0; //Get slope of curve at the tune voltage so it can be used to 
            //determine a PLL gain 

            double coefficientPowerCounter = 1;
            double TuningVoltage = DROTuneVoltage;
            //Determine the slope of the plot at the tune voltage
            for (int i = 1; i < m_TuningCurveCoefficients.Length; i++)
            {
                curveTuneValues = curveTuneValues +
                    (m_TuningCurveCoefficients[i] * coefficientPowerCounter * Math.Pow(TuningVoltage, (coefficientPowerCounter - 1)));
                coefficientPowerCounter++;
            }
            // A zero slope or a zero tune voltage falls back to a fixed 200000 Hz/V, so the gain
            // calculation never divides by a zero slope.
            if (curveTuneValues == 0 || TuningVoltage == 0)
            {
                return 200000;
            }
            else
            {
                return curveTuneValues;
            }
        }



        //FIND the best gain ratio from the ranges 
        RatioIndex FindBestRatio(double gainValue)
        {
            RatioIndex theBestRatio;

            theBestRatio = new RatioIndex();
            double tempFirstRatio;
            // Slot 0 of the range table is never searched. On a tie the strict comparison keeps
            // the lower index.
            for (int i = 1; i < m_rangeValues.Length; i++)
            {
                //For the first time through the list, fill the variable theBestRatio completely
                if (i == 1)
                {
                    theBestRatio.Index = i;
                    theBestRatio.Ratio = Math.Abs(gainValue - m_rangeValues[i]);
                }
                //For the rest of times through the list, if there is a better ratio found, update that portion of theBestRatio
                else
                {
                    tempFirstRatio = Math.Abs(gainValue - m_rangeValues[i]); //temporary ratio
                    if (theBestRatio.Ratio > tempFirstRatio) //the variable containing the difference between PLLGainValue and the correct gainRange should be filled.
                    {
                        theBestRatio.Ratio = tempFirstRatio;
                        theBestRatio.Index = i;
                    }
                }
            }

            return theBestRatio;
        }

    }
}
