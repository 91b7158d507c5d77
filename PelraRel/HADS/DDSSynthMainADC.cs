/*
 * Reads analog channels of a synthesizer ADC through latches and turns raw counts into volts. Each
 * read takes two samples separated by the shared read delay, retries while consecutive samples
 * differ by more than a limit, and averages the first stable pair. ADCVoffsetAlignment measures an
 * output offset voltage with two control latches held at 1 and stores it.
 * ReadLoopIntegratorOutputVoltage then uses that stored offset to turn a reading back into the
 * signal voltage. Bind must run first: it binds every latch and seeds the offset with the 14.75
 * fallback, so reads work before any alignment.
 */
using System.Diagnostics;
using System.Text;
using System;
using PelraRel.Physics.Timing;

namespace HADS
{
    public class DDSSynthMainADC : LogicalMeasHW
    {
        public Latch ml_TemperatureSensor;
        public Latch ml_LoopIntgOutVolt;
        public Latch ml_LoopIntgInVolt;
        public Latch ml_FirstDoublerPwrDet;
        public Latch ml_PretuneVolt;
        public Latch ml_MainCoilSenseVolt;
        public Latch ml_OffsetIFPwrDet;
        public Latch ml_DDSOutPwrDet;
        public Latch ml_MBCtrlPdPfdOpen;
        public Latch ml_MBCtrlPLLShort;

        /// <summary>
        /// One count is 1/1638.4 V, so an averaged count of 1005 gives about 0.6134 V.
        /// </summary>
        private const double ADCCountToVoltageScaling = 0.0006103515625;  //1/1638.4
        private const double ADCInputEquivalentResistance = 909.090909090909;  //10K*1K/11K
       
        /// <summary>
        /// The field is static, so setting ReadDelay on any instance changes the delay between
        /// samples for every instance.
        /// </summary>
        private static double m_ReadDelay = 0.0005;
        public double ReadDelay
        {
            get { return m_ReadDelay; }
            set { m_ReadDelay = value; }
        }

        private double m_ADCOutputVoltageOffset;

        public override void Bind(HardwareManager hwMgr)
        {
            m_ADCOutputVoltageOffset = 14.75;
            ml_TemperatureSensor.Bind(hwMgr);
            ml_LoopIntgOutVolt.Bind(hwMgr);
            ml_LoopIntgInVolt.Bind(hwMgr);
            ml_FirstDoublerPwrDet.Bind(hwMgr);
            ml_PretuneVolt.Bind(hwMgr);
            ml_MainCoilSenseVolt.Bind(hwMgr);
            ml_OffsetIFPwrDet.Bind(hwMgr);
            ml_DDSOutPwrDet.Bind(hwMgr);
            ml_MBCtrlPdPfdOpen.Bind(hwMgr);
            ml_MBCtrlPLLShort.Bind(hwMgr);
        }

        /// <summary>
        /// Both control latches are set to 1 before the measurement and cleared in the finally
        /// block, so they return to 0 even when the read throws.
        /// </summary>
        public void ADCVoffsetAlignment()
        {
            ml_MBCtrlPdPfdOpen.Set(1u, false);
            ml_MBCtrlPLLShort.Set(1u, false);
            try
            {
                double v_LoopIntgInVolt = ReadADCInputVoltage(1, 10);
                // Together with the next line this gives Vo_adc = 12.1 * Vinput, so a reading of
                // 1.22 V yields about 14.762 V. Only readings between about 1.198 V and 1.248 V
                // fall inside the accepted band.
                double Ii = v_LoopIntgInVolt * 0.0010090909090909091;   // Ii = Vinput(measured) * (1/1000 + 1/110000)
                double Vo_adc = 11000 * Ii + v_LoopIntgInVolt;          // Vo_adc = 11000*Ii+Vinput(measured)
                // Out-of-band results and any exception from the read fall back to 14.75, so the
                // stored offset always stays between 14.5 and 15.1.
                if ((14.5 > Vo_adc) || (15.1 < Vo_adc))
                {
                    m_ADCOutputVoltageOffset = 14.75;
                }
                else
                {
                    m_ADCOutputVoltageOffset = Vo_adc;
                }
            }
            catch
            {
                m_ADCOutputVoltageOffset = 14.75;
            }
            finally
            {
                ml_MBCtrlPdPfdOpen.Set(0u, false);
                ml_MBCtrlPLLShort.Set(0u, false);
            }
        }

        public double ReadLoopIntegratorOutputVoltage()
        {
            // This read allows a deviation of 20 counts between samples, while the alignment read
            // allows 10.
            double v_LoopIntgOutVolt = ReadADCInputVoltage(1, 20);
            double Req = ADCInputEquivalentResistance;                              //909.090909090909;  //10K*1K/11K
            double Ro = 10000;
            double Vo_adc = m_ADCOutputVoltageOffset;
            double Io = Vo_adc / 11000;  // Io = Vo_adc/ (1+10)K

            // With the default offset Io is about 0.0013409, so an ADC voltage of 1.5 V gives
            // (0.00165 - 0.0013409) * 10000, about 3.09 V.
            return ComputeSignalVoltage(v_LoopIntgOutVolt, Req, Ro, Io);
        }

        /// <summary>
        /// The channel number selects one of the first eight latches; the two control latches
        /// cannot be read here.
        /// </summary>
        private double ReadADCInputVoltage(int chan, int maxDev)
        {
            Latch temp = null;
            switch (chan)
            {
                case 0:
                    temp = ml_TemperatureSensor;
                    break;
                case 1:
                    temp = ml_LoopIntgOutVolt;
                    break;
                case 2:
                    temp = ml_LoopIntgInVolt;
                    break;
                case 3:
                    temp = ml_FirstDoublerPwrDet;
                    break;
                case 4:
                    temp = ml_PretuneVolt;
                    break;
                case 5:
                    temp = ml_MainCoilSenseVolt;
                    break;
                case 6:
                    temp = ml_OffsetIFPwrDet;
                    break;
                case 7:
                    temp = ml_DDSOutPwrDet;
                    break;
            }
            int retryCnt = 0;
            ushort adcCounts = 0;
            ushort lastVal = 0;

            // The first sample is the baseline. Each later sample is compared with the one taken
            // just before it.
            temp.Get(ref lastVal);

            for (; ; )
            {
                SystemTimer.Tarry(m_ReadDelay);
                temp.Get(ref adcCounts);

                // The ushort operands are promoted to int, so the difference can be negative and
                // Math.Abs sees the true gap.
                if (Math.Abs(lastVal - adcCounts) > maxDev)    //Huge spikes.
                {
                    // Every spike counts, and the eighth spike ends the read with an exception
                    // that carries both raw values.
                    if (++retryCnt >= 8)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("   DDSSynthMainADC::ReadADC(chan) - Unstable ADC reading. ");
                        sb.Append("adcVal= ");
                        sb.Append(adcCounts);
                        sb.Append(", lastVal= ");
                        sb.Append(lastVal);
                        Debug.WriteLine(sb.ToString());
                        throw new Exception(sb.ToString());
                    }
                    // After a spike the newer sample becomes the baseline, so the next comparison
                    // is against it and not against the first reading.
                    lastVal = adcCounts;
                }
                else
                {
                    // The mean of two ushort values always fits in ushort, so the cast keeps the
                    // value.
                    int avgVal = (lastVal + adcCounts) / 2;
                    return (ushort)avgVal * ADCCountToVoltageScaling; 
                }
            }
        }

        private double ComputeSignalVoltage(double adcVolt, double Req, double Ri, double Io)
        {
            // The ADC voltage is turned into a current through the equivalent resistance, the
            // offset current is subtracted, and the rest is scaled back through Ri.
            return (((adcVolt / Req) - Io) * Ri);
        }
    }
}
