/*
 * Drives ADC dither on the Toronado digital IF: the Dither setter writes both the digital IF's
 * dither flag and a dither-mode latch, and rows of the "DitherLevel" calibration file supply the
 * dither level reported in dB. Bind must run first; until the latch is bound and the digital IF
 * found, any requested mode is recorded as Off. On and OnByQuarter both switch hardware dither on,
 * while PreviewDitherMode offers only On.
 */
using System;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics;

namespace HADS.SigAcq
{
    public class ToronadoAdcDither : AdcDither
    {
        internal enum DitherStates{Off = 0, On = 1}
        private enum CalFileIndex{DitherLevelFullScaleFractionIndex = 1}


        public Latch ml_DitherMode;
        private ADCDitherMode m_CurrentDitherMode = ADCDitherMode.Off;
        private double m_DitherLevelFullScaleFractionInDB = 0;
        private ToronadoDigitalIf m_ToronadoDigitalIf = null;


        //***********************************
        //****         PROPERTIES        ****
        //***********************************
        public ToronadoAdcDither()
        {
            m_CurrentDitherMode = ADCDitherMode.Off;
            m_DitherLevelFullScaleFractionInDB = 0;
        }

        public override ADCDitherMode Dither
        {
            get { return m_CurrentDitherMode; }
            set
            {
                // Without a bound latch and a digital IF nothing is written, and the stored mode
                // falls to Off so the getter never reports a mode that was not written.
                if (ml_DitherMode != null && ml_DitherMode.Bound && m_ToronadoDigitalIf != null)
                {
                    switch (value)
                    {
                        case ADCDitherMode.On:
                        case ADCDitherMode.OnByQuarter:
                            m_ToronadoDigitalIf.Dither = true;
                            ml_DitherMode.Set((UInt16)DitherStates.On, false);
                            break;

                        default:
                            m_ToronadoDigitalIf.Dither = false;
                            ml_DitherMode.Set((UInt16)DitherStates.Off, false);
                            // Every mode other than On or OnByQuarter is written as off and stored
                            // as Off.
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
            // Gives 0 dB unless the stored mode is On or OnByQuarter.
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
            m_ToronadoDigitalIf = hwMgr.GetHardware("ToronadoDigitalIf") as ToronadoDigitalIf;
            ml_DitherMode.Bind(hwMgr);

            // Row changes of the "DitherLevel" file update the level as they arrive; if that file
            // is absent the level stays 0 dB.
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
            return (mode == ADCDitherMode.On) ? mode : ADCDitherMode.Off;  //on_by_quarter n/a in Toronado
        }

        private void DitherLevelRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            switch (index)
            {
                case (int)CalFileIndex.DitherLevelFullScaleFractionIndex:
                    // Row 1 holds a full-scale fraction, and the level is 20·log10(1 − value).
                    // Example: 0.1 gives about −0.92 dB; 1 gives negative infinity and values
                    // above 1 give NaN.
                    m_DitherLevelFullScaleFractionInDB = 20.0 * Math.Log10(1.0 - value);
                    break;
            }
        }
    }
}
