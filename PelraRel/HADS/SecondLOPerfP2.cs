/*
 * Extends the performance second LO with four more diagnostic readbacks, three low-noise supply
 * rails and a 2400 MHz phase-detector peak. Each reads one ADC channel (4 to 7) directly, without
 * the mux, and converts counts to volts with an optional multiplier.
 */
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics;
using PelraRel.Physics.Logging;

namespace HADS
{
    public class SecondLOPerfP2 : SecondLOPerf
    {
        /// <summary>
        /// Multipliers applied after the count-to-volt conversion; for example, 4.1 V at the ADC
        /// reports 8.2 V for the 8.2 V rail.
        /// </summary>
        public const double Diag8pt2VoltLowNoiseSupplyScaling = 2.0;
        public const double Diag26VoltLowNoiseSupplyScaling = 6.0;

        /// <summary>
        /// These start null and must be assigned before Bind, which binds each one after the base
        /// latches.
        /// </summary>
        public Latch DiagADCChan4Latch = null;
        public Latch DiagADCChan5Latch = null;
        public Latch DiagADCChan6Latch = null;

        public SecondLOPerfP2()
        {
        }

        [AnalogDebugTestpoint("LowNoise4.7VoltageReading")]
        public double LowNoise4Pt7Voltage
        {
            get
            {
                // The 4.7 V and phase-detector readings apply no multiplier, so they return the
                // ADC input voltage itself.
                double tuneReadBack = 0.00;
                uint adcPayLoad = 0x00;

                DiagADCChan4Latch.Get(ref adcPayLoad);
                // convert to volts
                tuneReadBack = adcPayLoad * DiagADCCountToVoltScaling;
                return tuneReadBack;
            }
        }

        [AnalogDebugTestpoint("LowNoise8.2VoltageReading")]
        public double LowNoise8Pt2Voltage
        {
            get
            {
                double tuneReadBack = 0.00;
                uint adcPayLoad = 0x00;

                DiagADCChan5Latch.Get(ref adcPayLoad);
                // convert to volts
                tuneReadBack = adcPayLoad * DiagADCCountToVoltScaling;
                tuneReadBack *= Diag8pt2VoltLowNoiseSupplyScaling;
                return tuneReadBack;
            }
        }

        [AnalogDebugTestpoint("LowNoise26VoltageReading")]
        public double LowNoise26Voltage
        {
            get
            {
                double tuneReadBack = 0.00;
                uint adcPayLoad = 0x00;

                DiagADCChan7Latch.Get(ref adcPayLoad);
                // convert to volts
                // same as "ReadDiagADC" except for the 6 V scaling.
                tuneReadBack = adcPayLoad * DiagADCCountToVoltScaling;
                tuneReadBack *= Diag26VoltLowNoiseSupplyScaling;
                return tuneReadBack;
            }
        }
        [AnalogDebugTestpoint("2400MHzPhaseDetectorPeakVoltageReading")]
        public double PhaseDetector2400MHzPeakVoltage
        {
            get
            {
                double tuneReadBack = 0.00;
                uint adcPayLoad = 0x00;

                DiagADCChan6Latch.Get(ref adcPayLoad);

                // convert to volts
                tuneReadBack = adcPayLoad * DiagADCCountToVoltScaling;

                return tuneReadBack;
            }
        }
        #region HardwareBinding
        public override void Bind(HardwareManager hwMgr)
        {
            // The base latches and the base class's cal-file listeners are set up before these
            // three channels are bound.
            base.Bind(hwMgr);

            DiagADCChan4Latch.Bind(hwMgr);
            DiagADCChan5Latch.Bind(hwMgr);
            DiagADCChan6Latch.Bind(hwMgr);
        }
        #endregion
    }
}
