/*
 * Base for the Toronado compensators. Bind gets the digital IF named by DifName and binds the
 * decimator-select latch, and LogMag_dBm_Factors turns these into a fixed slope and an offset
 * built from the IF's IQ net gain, the external gain and a decimator-dependent term.
 */
using System;

namespace HADS.SigAcq
{
    [CompensatorType(CompensatorAttributeType.CompensatorType.TransformCompensator, 
                        CompensatorAttributeType.CompensatorImplementationType.SoftwareCompensation)]
    public class ToronadoCompensator : Compensator
    {
        public string DifName;
        public double DigIfFpgaTos;

        public Latch ml_DecimatorSelect;
        protected ToronadoDigitalIf m_ToronadoDigitalIf = null;

        public ToronadoCompensator()
        {
            m_ToronadoDigitalIf = null;
            DigIfFpgaTos = 0.0;
        }

        public override void Bind(HardwareManager hwMgr)
        {
            ml_DecimatorSelect.Bind(hwMgr);
            m_ToronadoDigitalIf = (ToronadoDigitalIf)hwMgr.GetHardware(DifName);

            // A DigIfFpgaTos left at 0 receives the default 1.7299 at bind time.
            if (DigIfFpgaTos == 0.0)
                DigIfFpgaTos = 1.7299;
        }
        
        public bool LogMag_dBm_Factors(ref double slope, ref double offset, double extGain)
        {

            if (m_ToronadoDigitalIf == null || !ml_DecimatorSelect.Bound)
                return false;

            double scale = DigIfFpgaTos;

            Int32 selectedDecimatorIdx = 0;
            ml_DecimatorSelect.Get(ref selectedDecimatorIdx);
            // Decimator 1 adds 2.49 to the term. Example: net gain 10 and extGain 0 with decimator
            // 0 give −10 − 192.659 + 1.7299 ≈ −200.93.
            if (selectedDecimatorIdx == 1)  //else 0
                scale += 2.49;

            slope = 4.485696479678154e-08;
            double netgain = m_ToronadoDigitalIf.IQNetGainInDecibels;
            offset = -netgain - 192.659 - extGain + scale;

            return true;
        }
    }
}
