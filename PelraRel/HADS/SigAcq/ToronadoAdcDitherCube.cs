/*
 * Controls Toronado ADC dither together with a dither gain DAC: switching dither on loads a medium
 * DAC level taken from the "DitherLevel" calibration file, and switching it off loads 0. Both
 * latches are assigned outside this class and must be bound by Bind before the Dither setter
 * writes anything. Here only On turns hardware dither on.
 */
using System;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics;

namespace HADS.SigAcq
{
    public class ToronadoAdcDitherCube : AdcDither
    {
        protected enum DitherStates{Off = 0, On = 1}
        private enum CalFileIndex{DitherLevelFullScaleFractionIndex = 1,
                                    MediumLevelIndex = 5
            }


        public Latch ml_DitherMode;
        public Latch ml_DitherGainDAC;
        private ADCDitherMode m_CurrentDitherMode = ADCDitherMode.Off;
        private int m_MediumDACValue = 0;
        private double m_DitherLevelFullScaleFractionInDB = 0;
        private ToronadoDigitalIf m_ToronadoDigitalIf = null;


        //***********************************
        //****         PROPERTIES        ****
        //***********************************
        public ToronadoAdcDitherCube()
        {
            m_CurrentDitherMode = ADCDitherMode.Off;
            ml_DitherMode = null;
            ml_DitherGainDAC = null;
        }

        public override ADCDitherMode Dither
        {
            get { return m_CurrentDitherMode; }
            set
            {
                // Both latches must be bound for any write; otherwise nothing is written and the
                // mode is recorded as Off.
                if (ml_DitherMode != null && ml_DitherMode.Bound &&
                    ml_DitherGainDAC != null && ml_DitherGainDAC.Bound)
                {
                    switch (value)
                    {
                        case ADCDitherMode.On:
                            m_ToronadoDigitalIf.Dither = true;
                            // The gain DAC is loaded before the mode latch switches on; its level
                            // is 0 until calibration row 5 has arrived.
                            ml_DitherGainDAC.Set(m_MediumDACValue, false);
                            ml_DitherMode.Set((UInt16)DitherStates.On, false);
                            break;

                        default:
                            m_ToronadoDigitalIf.Dither = false;
                            ml_DitherGainDAC.Set(0, false);
                            ml_DitherMode.Set((UInt16)DitherStates.Off, false);
                            // OnByQuarter and every other mode are written as off and stored as
                            // Off.
                            value = ADCDitherMode.Off;
                            break;
                    }

                    // idea being if the dac value is not changed hence no change in fpgather value,
                    // don't SS
                    m_CurrentDitherMode = value;
                }
                else
                    m_CurrentDitherMode = ADCDitherMode.Off;
            }
        }

        public override double CurrentDitherLevelFractionInDB
        {
            get { return PreviewDitherLevelFractionInDB(m_CurrentDitherMode); }
        }

        public override bool HighAvailable
        {
            get { return false; }
        }

        //***********************************
        //****          METHODS          ****
        //***********************************
        public override void Bind(HardwareManager hwMgr)
        {
            // Both latches are dereferenced here and the constructor sets them to null, so they
            // must be assigned before binding.
            ml_DitherMode.Bind(hwMgr);
            ml_DitherGainDAC.Bind(hwMgr);
            m_ToronadoDigitalIf = hwMgr.GetHardware("ToronadoDigitalIf") as ToronadoDigitalIf;

            BasicCalFile calFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("DitherLevel") as BasicCalFile;
            if (calFile != null)
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(DitherLevelRowChanged);
        }

        public override double PreviewDitherLevelFractionInDB(ADCDitherMode mode)
        {
            double retVal = 0.0;
            switch (mode)
            {
                case ADCDitherMode.On:
                case ADCDitherMode.OnByQuarter:
                    retVal = m_DitherLevelFullScaleFractionInDB;
                    break;
            }
            return retVal;
        }

        public override ADCDitherMode PreviewDitherMode(ADCDitherMode mode)
        {
            // High maps to Off; every other mode passes through unchanged.
            return (mode != ADCDitherMode.High) ? mode : ADCDitherMode.Off;
        }

        private void DitherLevelRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            switch (index)
            {
                case (int)CalFileIndex.DitherLevelFullScaleFractionIndex:
                    // Row 1 gives the level as 20·log10(1 − fraction); for example 0.5 gives about
                    // −6.02 dB.
                    m_DitherLevelFullScaleFractionInDB = 20.0 * Math.Log10(1.0 - value);
                    break;

                case (int)CalFileIndex.MediumLevelIndex:
                    // Row 5 is truncated to a 16-bit DAC code, for example 1200.7 becomes 1200; it
                    // is used the next time Dither is set On.
                    UInt16 midVal = (UInt16)value;
                    m_MediumDACValue = midVal;
                    break;
            }
        }
    }
}
